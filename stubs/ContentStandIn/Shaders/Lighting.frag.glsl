// Shows the sprite (the menu scene) through the light mask in slot 1.
uniform sampler2D TextureSampler;
uniform sampler2D LightMaskSampler;
varying vec4 vTexCoord0;

void main()
{
    vec4 c = texture2D(TextureSampler, vTexCoord0.xy);
    vec4 light = texture2D(LightMaskSampler, vTexCoord0.xy);
    gl_FragColor = vec4(c.rgb * light.rgb, c.a);
}
